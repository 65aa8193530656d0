/*
 * Holds the rules-checker settings as seven lists of option, type-id, grouping, ruleset and
 * category records. The constructor starts every list empty, so a fresh instance can be enumerated
 * or appended to without null checks.
 */
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models.FamilyChecker
{
    public class RulesCheckerSettingsDS
    {
        public List<Option> Options { get; set; }
        public List<GroupedSpecTypeId> GroupedSpecTypeId { get; set; }
        public List<SpecTypeId> SpecTypeId { get; set; }
        public List<GroupTypeId> GroupTypeId { get; set; }
        public List<RulesetSettings> RulesetSettings { get; set; }
        public List<Category> Category { get; set; }
        public List<SubCategory> SubCategory { get; set; }

        /// <summary>
        /// Lists start empty rather than null, but each setter can still replace a list, including
        /// with null.
        /// </summary>
        public RulesCheckerSettingsDS()
        {
            Options = new List<Option>();
            GroupedSpecTypeId = new List<GroupedSpecTypeId>();
            SpecTypeId = new List<SpecTypeId>();
            GroupTypeId = new List<GroupTypeId>();
            RulesetSettings = new List<RulesetSettings>();
            Category = new List<Category>();
            SubCategory = new List<SubCategory>();
        }
    }
}
