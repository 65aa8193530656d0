/*
 * Lists the categories of the active document as CategoryDto values and caches the list in a
 * static field, so every instance and every later call reuses the first list built.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Services
{
    internal class RevitCategoryService : ServiceBase
    {
        private static IReadOnlyCollection<CategoryDto> _categories = null;

        internal RevitCategoryService(TELBEZO.Revit.Shared.RevitAddIn revitAddIn) : base(revitAddIn)
        {
        }

        internal IReadOnlyCollection<CategoryDto> GetAll()
        {
            // The active document is still checked first, so a call with no active project throws
            // even when the cache is filled.
            Document doc = GetOrThrowActiveDocument();

            if (_categories != null) return _categories;

            var categories = new List<CategoryDto>();
            CategoryNameMap categoriesMap = doc.Settings.Categories;
            foreach (Category category in categoriesMap)
            {
                CategoryDto categoryDto = Map(category);
                categories.Add(categoryDto);
            }

            _categories = categories;
            return categories;
        }

        internal CategoryDto GetCategoryDto(long categoryId)
        {
            // Looks up the id in the cached list and returns null when no category matches.
            return GetAll().FirstOrDefault(c => c.Id == categoryId);
        }

        internal CategoryDto Map(Category category)
        {
            if (category == null) return null;
            return new CategoryDto(id: category.Id.ToLong(), name: category.Name);
        }
    }
}
