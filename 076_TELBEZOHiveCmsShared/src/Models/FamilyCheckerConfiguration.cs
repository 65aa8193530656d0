using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
	/// <summary>
	/// Represent the stored <see cref="FamilyCheckerSetting"/> from the user without having to deal with the child data.
	/// </summary>
	public class FamilyCheckerRulesetSettingDS
	{
		/// <summary>
		/// Database Identifier
		/// </summary>
		public int Id { get; set; }
		/// <summary>
		/// Size of File Threshold (in MB) to truncate.
		/// </summary>
		public int FileSizeMB { get; set; }
		/// <summary>
		/// Include Shared Parameter Filter in Family Checker
		/// </summary>
		public bool IncludeSharedParameter { get; set; }
		/// <summary>
		/// Include Character Validation in Family Checker
		/// </summary>
		public bool IncludeCustomParameter { get; set; }
		/// <summary>
		/// Include Category Mapping in Family Checker
		/// </summary>
		public bool IncludeCategoryMapping { get; set; }
		/// <summary>
		/// Include Custom Parameter Name in Family Checker
		/// </summary>
		public bool IncludeCustomParameterName { get; set; }
		/// <summary>
		/// Include Excessive File Size Filter in Family Checker
		/// </summary>
		public bool IncludeFileSize { get; set; }
		/// <summary>
		/// Include Parameter Group Filter in Family Checker
		/// </summary>
		public bool IncludeParameterGrouping { get; set; }
		/// <summary>
		/// Include Unused Category Filter in Family Checker
		/// </summary>
		public bool IncludeUnusedCategory { get; set; }
		/// <summary>
		/// Include Reference Plane Filter in Family Checker
		/// </summary>
		public bool IncludeReferencePlane { get; set; }

		/// <summary>
		/// Unlike FamilyCheckerSetting, this empty constructor keeps the type defaults: every
		/// Include flag is false and FileSizeMB is 0. Code that builds this type and then copies it
		/// onto a FamilyCheckerSetting will turn every check off unless it sets each value.
		/// </summary>
		public FamilyCheckerRulesetSettingDS() { }

		/// <summary>
		/// The nine bool arguments share one type, so a swap in argument order still compiles and
		/// silently moves a setting onto the wrong check. Id is not set here and stays 0.
		/// </summary>
		public FamilyCheckerRulesetSettingDS(int fileSize,
											bool includeSharedParameter,
											bool includeCustomParameter,
											bool includeCategoryMapping,
											bool includeCustomParameterName,
											bool includeFileSize,
											bool includeParameterGrouping,
											bool includeUnusedCategory,
											bool includeReferencePlane)
		{
			// The fileSize argument is stored as-is into FileSizeMB, so callers pass megabytes. No
			// range check is made, so zero or negative values are kept.
			FileSizeMB = fileSize;
			IncludeSharedParameter = includeSharedParameter;
			IncludeCustomParameter = includeCustomParameter;
			IncludeCategoryMapping = includeCategoryMapping;
			IncludeCustomParameterName = includeCustomParameterName;
			IncludeFileSize = includeFileSize;
			IncludeParameterGrouping = includeParameterGrouping;
			IncludeUnusedCategory = includeUnusedCategory;
			IncludeReferencePlane = includeReferencePlane;
		}
	}

	/// <summary>
	/// Entity POCO to capture <see cref="Char"/> from user input into the collection of <see cref="FamilyCheckerSetting.Characters"/>.
	/// </summary>
	public class FamilyCheckerParameterCharacter
	{
		/// <summary>
		/// Database identifier.
		/// </summary>
		public Guid Id { get; set; }
		/// <summary>
		/// Identifier that denotes to which set of configuration settings this character belongs to.
		/// </summary>
		public Guid SettingId { get; set; }
		/// <summary>
		/// True if <see cref="Value"/> should be allowed the configuration settings. False if not.
		/// </summary>
		public bool IsValid { get; set; }
		/// <summary>
		/// User input <see cref="char"/> to be evaluated as valid or invalid.
		/// </summary>
		public string Value { get; set; }

		/// <summary>
		/// Id is not assigned and stays Guid.Empty. It is left for whoever stores the row to set.
		/// The settingsId argument becomes SettingId, which ties this character to its
		/// FamilyCheckerSetting.
		/// </summary>
		public FamilyCheckerParameterCharacter(Guid settingsId, bool isValid, string value)
		{
			SettingId = settingsId;
			IsValid = isValid;
			// Value is a string, not a char, and its length is not checked. An empty string, null
			// or several characters are all stored unchanged.
			Value = value;
		}

		/// <summary>
		/// This leaves SettingId as Guid.Empty and Value null until they are set. Code that reads
		/// these before that point sees those values.
		/// </summary>
		public FamilyCheckerParameterCharacter() { }
	}

	/// <summary>
	/// Encapsulate the entirety of all possible settings within the Family Checker tool for a given <see cref="Organization"/> and allows them to be queried from the database.
	/// </summary>
	public class FamilyCheckerSetting
	{
		/// <summary>
		/// Database identifier.
		/// </summary>
		public Guid Id { get; set; }
		/// <summary>
		/// External Foreign Key referencing an Organization Identifier.
		/// </summary>
		public Guid OrganizationId { get; set; }
		/// <summary>
		/// Size of File Threshold (in MB) to truncate.
		/// </summary>
		public int FileSizeMB { get; set; } = 10;
		/// <summary>
		/// Include Shared Parameter Filter in Family Checker
		/// </summary>
		public bool IncludeSharedParameter { get; set; } = true;
		/// <summary>
		/// Include Character Validation in Family Checker
		/// </summary>
		public bool IncludeCustomParameter { get; set; } = true;
		/// <summary>
		/// Include Category Mapping in Family Checker
		/// </summary>
		public bool IncludeCategoryMapping { get; set; } = true;
		/// <summary>
		/// Include Custom Parameter Name in Family Checker
		/// </summary>
		public bool IncludeCustomParameterName { get; set; } = true;
		/// <summary>
		/// Include Excessive File Size Filter in Family Checker
		/// </summary>
		public bool IncludeFileSize { get; set; } = true;
		/// <summary>
		/// Include Parameter Group Filter in Family Checker
		/// </summary>
		public bool IncludeParameterGrouping { get; set; } = true;
		/// <summary>
		/// Include Unused Category Filter in Family Checker
		/// </summary>
		public bool IncludeUnusedCategory { get; set; } = true;
		/// <summary>
		/// Include Reference Plane Filter in Family Checker
		/// </summary>
		public bool IncludeReferencePlane { get; set; } = true;
		/// <summary>
		/// Collection of valid/invalid <see cref="Char"/> as defined by the user.
		/// </summary>
		public ICollection<FamilyCheckerParameterCharacter> Characters { get; set; }
		/// <summary>
		/// Collection of input settings for Spec Type settings against a Datasource.
		/// </summary>
		public ICollection<FamilyCheckerSpecTypeGrouping> SpecTypeGroupings { get; set; }
		/// <summary>
		/// Collection of inputted SubCategories.
		/// </summary>
		public ICollection<FamilyCheckerSubCategory> SubCategories { get; set; }
		/// <summary>
		/// True if Family Checker Users for Organization should be restricted, false if not.
		/// </summary>
		public bool EnableFamilyChecker { get; set; } = true;

		/// <summary>
		/// The three collections start empty so that a new setting can take children at once, and
		/// so that code reading them sees zero items rather than null. The public setters can still
		/// replace them, including with null.
		/// </summary>
		public FamilyCheckerSetting()
		{
			Characters = new List<FamilyCheckerParameterCharacter>();
			SpecTypeGroupings = new List<FamilyCheckerSpecTypeGrouping>();
			SubCategories = new List<FamilyCheckerSubCategory>();
		}
	}
}
