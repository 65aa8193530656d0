using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.RET.BimAutomation.Copiers;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Services
{
    /// <summary>
    /// Reads, retypes, deletes and copies elements of the active project document (written from its caller, the
    /// elements controller; a copy goes through the sheet and material copiers).
    /// </summary>
    internal class ElementService : ServiceBase
    {
        internal ElementService(TELBEZO.Revit.Shared.RevitAddIn revitAddIn) : base(revitAddIn)
        {
        }

        internal ElementInstanceDto Get(long id)
        {
            return Map(GetOrThrowElement(GetOrThrowActiveDocument(), id));
        }

        /// <summary>
        /// The elements (not element types) of the category.
        /// </summary>
        internal IReadOnlyCollection<ElementInstanceDto> GetAll(int categoryId, bool includeParameters, bool includeType, bool includeFamily)
        {
            return new FilteredElementCollector(GetOrThrowActiveDocument())
                   .OfCategoryId(new ElementId(categoryId))
                   .WhereElementIsNotElementType()
                   .ToElements()
                   .Select(e => Map(e, includeParameters, includeType, includeFamily))
                   .ToList();
        }

        internal void ChangeFamilyType(long id, ChangeElementTypeRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            Document doc = GetOrThrowActiveDocument();
            Element element = GetOrThrowElement(doc, id);

            using (var transaction = new Transaction(doc, "Change element type"))
            {
                try
                {
                    transaction.Start();
                    element.ChangeTypeId(request.TypeId.ToElementId());
                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted()) transaction.RollBack();
                    throw;
                }
            }
        }

        internal void Delete(long id)
        {
            Document doc = GetOrThrowActiveDocument();

            using (var transaction = new Transaction(doc, "Delete element"))
            {
                try
                {
                    transaction.Start();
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

        /// <summary>
        /// Copies the element of the active project into the open project the request names (by path or title) and
        /// returns the copy: a sheet with its drafting and legend views, a material with its assets (or the target's
        /// material of that name, updated), any other element as it is.
        /// </summary>
        internal ElementInstanceDto Copy(CopyElementRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            Document source = GetOrThrowActiveDocument();
            Element element = GetOrThrowElement(source, request.ElementId);
            Document target = RevitAddIn.RevitEnvironment.UiApplication.Application.Documents.Cast<Document>()
                                        .FirstOrDefault(d => d != source && (d.PathName == request.TargetProject || d.Title == request.TargetProject))
                              ?? throw new BIMAutomationApiNotFoundException($"The target project `{request.TargetProject}` is not open.");

            var options = new CopyPasteOptions();
            options.SetDuplicateTypeNamesHandler(new BimAutomation.Services.DuplicateTypeNamesHandler());

            ElementId copiedId;
            using (var transaction = new Transaction(target, "Copy element"))
            {
                try
                {
                    transaction.Start();
                    switch (element)
                    {
                        case ViewSheet sheet:
                            copiedId = SheetCopier.Copy(sheet, target, request.ViewportIdsToExclude);
                            break;
                        case Material material:
                            copiedId = MaterialCopier.CopyOrUpdate(source, target, material, options);
                            break;
                        default:
                            copiedId = ElementTransformUtils.CopyElements(source, new List<ElementId> { element.Id }, target, Transform.Identity, options).First();
                            break;
                    }
                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted()) transaction.RollBack();
                    throw;
                }
            }

            return Map(target.GetElement(copiedId));
        }

        private static Element GetOrThrowElement(Document doc, long id)
        {
            return doc.GetElement(id.ToElementId()) ?? throw new BIMAutomationApiNotFoundException($"Element not found with id: `{id}`");
        }

        private static ElementInstanceDto Map(Element element, bool includeParameters = true, bool includeType = true, bool includeFamily = true)
        {
            var dto = new ElementInstanceDto();
            dto.PopulateElementInstanceDto(element, includeParameters, includeType, includeFamily);
            return dto;
        }
    }
}
