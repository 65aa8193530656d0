/*
 * Groups a category's numeric ID and name with its subcategory list; both constructors create an
 * empty list, so SubCategories starts non-null.
 */
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class FamilyCheckerCategorySubCategory
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public List<FamilyCheckerSubCategory> SubCategories { get; set; }

        public FamilyCheckerCategorySubCategory()
        {
            SubCategories = new List<FamilyCheckerSubCategory>();
        }

        /// <summary>
        /// Sets the ID and name directly; subcategories are added to the list afterwards.
        /// </summary>
        public FamilyCheckerCategorySubCategory(int id, string name)
        {
            SubCategories = new List<FamilyCheckerSubCategory>();
            CategoryId = id;
            CategoryName = name;
        }
    }
}
