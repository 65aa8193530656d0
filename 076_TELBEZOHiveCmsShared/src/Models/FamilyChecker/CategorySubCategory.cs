/*
 * Plain data models that carry category, spec type, option, ruleset and job-start values, with
 * Newtonsoft.Json referenced for serialization. Classes that own a list create it empty in their
 * parameterless constructor, so a newly built object can be added to at once. The rest only assign
 * what their constructors are given.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Models.FamilyChecker {
    public class CategorySubCategory {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<SubCategory> SubCategories { get; set; }

        /// <summary>
        /// Starting with an empty list lets callers add sub-categories right after construction,
        /// without first checking for null.
        /// </summary>
        public CategorySubCategory() {
            SubCategories = new List<SubCategory>();
        }
    }

    public class Category {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool CanAddSubCategories { get; set; }
    }

    public class GroupedSpecTypeId {
        public string SpecTypeIdTypeIdVersionless { get; set; }
        public string GroupTypeIdTypeIdVersionless { get; set; }

        /// <summary>
        /// Pairs a spec type id with its group's type id, stored exactly as passed.
        /// </summary>
        public GroupedSpecTypeId(string typeId, string groupId) {
            SpecTypeIdTypeIdVersionless = typeId;
            GroupTypeIdTypeIdVersionless = groupId;
        }
    }

    public class GroupTypeId {
        public string TypeId { get; set; }
        public string Name { get; set; }
    }

    public class Option {
        public string Name { get; set; }
        public string Value { get; set; }

        public Option(string name, string value) {
            Name = name;
            Value = value;
        }
    }

    public class RulesetSettings {
        public int Id { get; set; }
        public int FileSizeMB { get; set; }
        public bool IncludeSharedParameter { get; set; }
        public bool IncludeCustomParameter { get; set; }
        public bool IncludeCategoryMapping { get; set; }
        public bool IncludeCustomParameterName { get; set; }
        public bool IncludeFileSize { get; set; }
        public bool IncludeParameterGrouping { get; set; }
        public bool IncludeUnusedCategory { get; set; }
        public bool IncludeReferencePlane { get; set; }
    }

    public class SpecTypeId {
        public System.Guid Id { get; set; }
        public string TypeId { get; set; }
        public string Name { get; set; }
        public string TypeGroupName { get; set; }

        /// <summary>
        /// Guid.Empty equals a Guid's default value, so Id stays empty until the four-argument
        /// constructor or the setter assigns one.
        /// </summary>
        public SpecTypeId() {
            Id = System.Guid.Empty;
        }

        public SpecTypeId(string typeId, string name, string groupName) {
            Id = System.Guid.Empty;
            Id = System.Guid.Empty;
            TypeId = typeId;
            Name = name;
            TypeGroupName = groupName;
        }
        public SpecTypeId(System.Guid id, string typeId, string name, string groupName) {
            Id = System.Guid.Empty;
            // This replaces the Guid.Empty set just above, so the caller's id is what the object
            // keeps.
            Id = id;
            TypeId = typeId;
            Name = name;
            TypeGroupName = groupName;
        }
    }

    [JsonObject]
    public class StartJobResult {
        public string BatchId { get; set; }
        /// <summary>
        /// WorkitemIds is a public field, not a property. JsonObject's default opt-out member
        /// serialization still includes public fields, so the list appears in the JSON alongside
        /// BatchId.
        /// </summary>
        public List<string> WorkitemIds;

        public StartJobResult() {
            WorkitemIds = new List<string>();
        }
    }

    public class SubCategory {
        public string Id { get; set; }
        public string Name { get; set; }
        public string CategoryId { get; set; }

        public SubCategory(string id, string name, string categoryId) {
            Id = id;
            Name = name;
            CategoryId = categoryId;
        }

        /// <summary>
        /// Leaves Id, Name and CategoryId null until they are set.
        /// </summary>
        public SubCategory() {
        }
    }
}
