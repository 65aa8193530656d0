/*
 * Record for a selectable subcategory: an integer id ties it to a category, a Guid ties it to a
 * setting, and a flag marks whether it is selected.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class FamilyCheckerSubCategory
    {
        #region Public Properties

        public int CategoryId { get; set; }

        public Guid Id { get; set; }

        public bool IsSelected { get; set; }

        public string Name { get; set; }

        public Guid SettingId { get; set; }

        #endregion Public Properties

        #region Public Constructors

        public FamilyCheckerSubCategory() { }

        #endregion Public Constructors
    }
}
