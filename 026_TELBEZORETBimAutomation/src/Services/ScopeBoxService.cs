/*
 * Lists, copies and deletes scope boxes in the active document, found as elements of the
 * volume-of-interest built-in category. GetAll maps each one to a ScopeBoxDto holding its bounding
 * box corners. Copy and Delete each run in their own named transaction, which rolls back and
 * rethrows on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using TELBEZO.RET.BIMAutomation.Shared.ScopeBoxes;

namespace TELBEZO.RET.BIMAutomation.Services
{
    public class ScopeBoxService : ServiceBase
    {
        public ScopeBoxService(TELBEZO.Revit.Shared.RevitAddIn revitAddIn) : base(revitAddIn)
        {
        }

        internal IReadOnlyCollection<ScopeBoxDto> GetAll()
        {
            return new FilteredElementCollector(GetOrThrowActiveDocument())
                        .OfCategory(BuiltInCategory.OST_VolumeOfInterest)
                        .ToElements()
                        .Select(Map)
                        .ToList();
        }

        internal void Copy(long id, CopyScopeBoxRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            Document doc = GetOrThrowActiveDocument();

            using (var transaction = new Transaction(doc, "Copy scope box"))
            {
                try
                {
                    transaction.Start();

                    // The request's translation is used as an offset vector, so a translation of
                    // (10, 0, 0) places the copy 10 units along X from the original, in Revit
                    // internal units.
                    var transfrom = new XYZ(request.Translation.X, request.Translation.Y, request.Translation.Z);
                    // The new copy's id is not returned to the caller.
                    ElementTransformUtils.CopyElement(doc, id.ToElementId(), transfrom);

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

            using (var transaction = new Transaction(doc, "Delete scope box"))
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

        private ScopeBoxDto Map(Element element)
        {
            if (element == null) return null;

            // The bounding box is read with a null view, giving the element's model extent, and it
            // is fetched twice, once for each corner.
            XYZ min = element.get_BoundingBox(null).Min;
            XYZ max = element.get_BoundingBox(null).Max;

            var scopeBoxDto = new ScopeBoxDto
            {
                Min = new XYZDto(min.X, min.Y, min.Z),
                Max = new XYZDto(max.X, max.Y, max.Z)
            };

            // Shared element fields are filled by the PopulateElementInstanceDto extension after
            // the corners are set.
            scopeBoxDto.PopulateElementInstanceDto(element);

            return scopeBoxDto;
        }
    }
}
