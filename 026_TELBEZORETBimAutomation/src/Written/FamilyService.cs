using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Families;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Services
{
    /// <summary>
    /// Lists, loads and deletes the loadable families of the active project document (written from its caller, the
    /// families controller).
    /// </summary>
    internal class FamilyService : ServiceBase
    {
        private readonly RevitCategoryService _revitCategoryService;

        internal FamilyService(TELBEZO.Revit.Shared.RevitAddIn revitAddIn, RevitCategoryService revitCategoryService) : base(revitAddIn)
        {
            _revitCategoryService = revitCategoryService ?? throw new ArgumentNullException(nameof(revitCategoryService));
        }

        /// <summary>
        /// The families of the category, or of every category without one; a category the document lacks is not found.
        /// </summary>
        internal IReadOnlyCollection<FamilyDto> GetAll(int? categoryId, bool includeParameters, bool includeTypes)
        {
            Document doc = GetOrThrowActiveDocument();

            if (categoryId != null && _revitCategoryService.GetCategoryDto(categoryId.Value) == null)
                throw new BIMAutomationApiNotFoundException($"Category not found with id: `{categoryId}`");

            return new FilteredElementCollector(doc)
                   .OfClass(typeof(Family))
                   .Cast<Family>()
                   .Where(f => categoryId == null || f.FamilyCategory?.Id.ToLong() == categoryId)
                   .Select(f => Map(f, includeParameters, includeTypes))
                   .ToList();
        }

        /// <summary>
        /// Loads the family file with all its types; a family the document already holds is not loaded again.
        /// </summary>
        internal FamilyDto LoadFamily(LoadFamilyRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            Document doc = GetOrThrowActiveDocument();
            Family family;
            using (var transaction = new Transaction(doc, "Load family"))
            {
                try
                {
                    transaction.Start();
                    if (!doc.LoadFamily(request.FilePath, out family))
                        throw new BIMAutomationApiException($"The family of `{request.FilePath}` is already loaded.");
                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted()) transaction.RollBack();
                    throw;
                }
            }

            return Map(family, true, true);
        }

        /// <summary>
        /// Loads the named types of the family file (with the family, when the document lacks it); types the document
        /// already holds are left as they are.
        /// </summary>
        internal FamilyDto LoadFamilyTypes(LoadFamilyTypesRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            Document doc = GetOrThrowActiveDocument();
            Family family = null;
            using (var transaction = new Transaction(doc, "Load family types"))
            {
                try
                {
                    transaction.Start();
                    foreach (string typeName in request.TypeNames ?? new List<string>())
                    {
                        if (doc.LoadFamilySymbol(request.FilePath, typeName, out FamilySymbol symbol))
                            family = symbol.Family;
                    }
                    transaction.Commit();
                }
                catch
                {
                    if (transaction.HasStarted()) transaction.RollBack();
                    throw;
                }
            }

            if (family == null)
                throw new BIMAutomationApiException($"No new type of `{request.FilePath}` was loaded.");

            return Map(family, true, true);
        }

        internal void Delete(long id)
        {
            Document doc = GetOrThrowActiveDocument();

            using (var transaction = new Transaction(doc, "Delete family"))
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

        private static FamilyDto Map(Family family, bool includeParameters, bool includeTypes)
        {
            var dto = new FamilyDto();
            dto.PopulateElementDto(family, includeParameters);

            if (includeTypes)
            {
                dto.Types = family.GetFamilySymbolIds()
                                  .Select(id => family.Document.GetElement(id))
                                  .Select(type =>
                                  {
                                      var typeDto = new ElementTypeDto();
                                      typeDto.PopulateElementDto(type, includeParameters);
                                      return typeDto;
                                  })
                                  .ToList();
            }

            return dto;
        }
    }
}
