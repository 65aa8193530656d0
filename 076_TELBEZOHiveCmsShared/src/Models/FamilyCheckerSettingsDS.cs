using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    /// <summary>
    /// Collection of Settings that can be configured for Family Checker, these settings will be pulled in next time the FC Job runs
    /// ex. Migration Path
    /// </summary>
    public class FamilyCheckerSettingsDS
    {
        /// <summary>
        /// Left as Guid.Empty by the constructor, so code that stores these settings has to set it.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// -Audit Level
        /// -Services To Run Audit On
        /// -File Names To Exclude From Audit
        /// -File Paths To Include In Audit
        /// -NW Library Path
        /// -File Name Template Path
        /// </summary>
        public FamilyCheckerRulesetSettingDS RulesetSettings { get; set; }

        /// <summary>
        /// Options for family checker, these must match the declared options in FamilyChecker.dll
        /// 
        /// These will be listed under Additional Rules, and are toggleable ranging from True or False
        /// </summary>
        public ICollection<FamilyCheckerOptionDS> Options { get; set; }

        /// <summary>
        /// A list of Parameter Groups that are categorized and Grouped under a parameter name, the Key will be the TypeID of the Parameter Group
        /// the Value will be a list of TypeId's that will be associated with the Key / Parameter Group
        /// </summary>
        public ICollection<FamilyCheckerGroupedParameterTypeDS> GroupedParameterType { get; set; }

        /// <summary>
        /// A list of GroupedSpecTypeIds that will be categorized and Grouped under a Spec name, the Key will be the related SpecTypeIds TypeId
        /// the Value will be a list of SpecTypeIds that are related to the Key
        /// 
        /// This will be made to fix any Spec Types that are essentially the same except for one value, in tha case
        /// we just use the SpecTypeId value as a fail safe
        /// </summary>
        public ICollection<FamilyCheckerGroupedSpecTypeIdDS> GroupedSpecTypeId { get; set; }

        /// <summary>
        /// For control of sub categories, this will check for unauthorized sub categories
        /// </summary>
        public ICollection<FamilyCheckerSubCategoryDS> SubCategory { get; set; }

        /// <summary>
        /// A settings object has no Id until one is assigned; the default is Guid.Empty.
        /// </summary>
        public FamilyCheckerSettingsDS()
        {
            // Every collection starts as an empty list, so a freshly built settings object can be
            // iterated or added to without null checks.
            Options = new List<FamilyCheckerOptionDS>();
            GroupedParameterType = new List<FamilyCheckerGroupedParameterTypeDS>();
            GroupedSpecTypeId = new List<FamilyCheckerGroupedSpecTypeIdDS>();
            SubCategory = new List<FamilyCheckerSubCategoryDS>();
        }
    }
}
