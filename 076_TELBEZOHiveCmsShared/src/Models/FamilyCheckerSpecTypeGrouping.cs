/*
 * Plain data record that links a spec type to a group type under one setting, with both types
 * keyed by versionless string ids. The full constructor fills all four properties.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class FamilyCheckerSpecTypeGrouping
    {
        #region Public Properties

        public string GroupTypeIdVersionless { get; set; }

        public Guid Id { get; set; }

        public Guid SettingId { get; set; }

        public string SpecTypeIdVersionless { get; set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Leaves the Guid ids at their default value and both strings null until they are set.
        /// </summary>
        public FamilyCheckerSpecTypeGrouping() { }

        public FamilyCheckerSpecTypeGrouping(Guid id, Guid settingId, string specTypeIdVersionless, string groupTypeIdVersionless)
        {
            Id = id;
            SettingId = settingId;
            SpecTypeIdVersionless = specTypeIdVersionless;
            GroupTypeIdVersionless = groupTypeIdVersionless;
        }

        #endregion Public Constructors
    }
}
