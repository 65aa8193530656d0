/*
 * Lists, reloads and deletes Revit link types in the active document, addressing each link by its
 * element id. GetAll collects every RevitLinkType and maps it to a RevitLinkDto, skipping links
 * that cannot be read. Reload and ReloadFrom throw the not-found exception when the id is not a
 * link type, and Delete removes the element inside its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.RevitLinks;

namespace TELBEZO.RET.BIMAutomation.Services
{
    public class RevitLinkService : ServiceBase
    {
        public RevitLinkService(TELBEZO.Revit.Shared.RevitAddIn revitAddIn) : base(revitAddIn)
        {
        }

        internal IReadOnlyCollection<RevitLinkDto> GetAll()
        {
            // The collector gathers link types, not placed link instances.
            IEnumerable<RevitLinkType> revitLinks = new FilteredElementCollector(GetOrThrowActiveDocument())
                                                    .OfClass(typeof(RevitLinkType))
                                                    .ToElements()
                                                    .Cast<RevitLinkType>();
            var dtos = new List<RevitLinkDto>();

            foreach (RevitLinkType revitLink in revitLinks)
            {
                RevitLinkDto dto = Map(revitLink);
                // Links for which Map returns null are left out of the result instead of failing
                // the whole list; this happens when a link has no external file reference or
                // reading it threw.
                if (dto != null) dtos.Add(dto);
            }

            return dtos;
        }

        internal void Reload(long id)
        {
            var revitLink = GetOrThrowActiveDocument().GetElement(id.ToElementId()) as RevitLinkType;
            if (revitLink == null)
            {
                throw new BIMAutomationApiNotFoundException($"Revit link is not found with id `{id}`.");
            }

            revitLink.Reload();
        }

        internal RevitLinkLoadResult ReloadFrom(long id, RevitLinkLoadFromRequest request)
        {
            var revitLink = GetOrThrowActiveDocument().GetElement(id.ToElementId()) as RevitLinkType;
            if (revitLink == null)
            {
                throw new BIMAutomationApiNotFoundException($"Revit link is not found with id `{id}`.");
            }

            // The request path is converted from its user-visible form, and no workset
            // configuration is passed to LoadFrom.
            var modelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(request.Path);
            LinkLoadResult result = revitLink.LoadFrom(modelPath, worksetConfig: null);
            // Only the name of the load result enum value is returned, as text.
            return new RevitLinkLoadResult { Result = result.LoadResult.ToString() };
        }

        internal void Delete(long id)
        {
            Document doc = GetOrThrowActiveDocument();

            using (var transaction = new Transaction(doc, "Delete Revit Link"))
            {
                try
                {
                    transaction.Start();
                    // The id is passed straight to Document.Delete; any failure rolls the
                    // transaction back and rethrows.
                    doc.Delete(id.ToElementId());
                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted()) transaction.RollBack();
                    throw;
                }
            }
        }

        private RevitLinkDto Map(RevitLinkType revitLink)
        {
            if (revitLink == null) return null;

            try
            {
                ExternalFileReference fileInfo = revitLink.GetExternalFileReference();
                if (fileInfo == null) return null;

                var linkedFileStatus = fileInfo.GetLinkedFileStatus().ToString();

                // An empty path is reported when the reference has no model path.
                string userPath = string.Empty;
                ModelPath modelPath = fileInfo.GetPath();
                if (modelPath != null)
                {
                    userPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
                }

                var revitLinkDto = new RevitLinkDto
                {
                    IsNestedLink = revitLink.IsNestedLink,
                    LocallyLoaded = !revitLink.LocallyUnloaded,
                    PathType = revitLink.PathType.ToString(),
                    LinkedFileStatus = linkedFileStatus,
                    Path = userPath,
                    AttachmentType = revitLink.AttachmentType.ToString()
                };

                revitLinkDto.PopulateElementInstanceDto(revitLink);
                return revitLinkDto;
            }
            catch (Exception ex)
            {
                // Any exception while reading is logged through the add-in's file logger and
                // turned into a null, which GetAll then skips.
                RevitAddIn.FileLogger.LogError($"Unable to read Revit link - {ex}");
                return null;
            }
        }
    }
}
