/*
 * Describes a content lookup scoped to an organization, matched either by file path or by file
 * name with category and display unit. Both lookup constructors chain to the organization-only
 * one, which sets OrganizationId first.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using System;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class ContentExistsRequest
	{
		public Guid OrganizationId { get; set; }
		public string FilePath { get; set; }
		public string FileName { get; set; }
		public int RevitCategoryId { get; set; }
		public DisplayUnit DisplayUnit { get; set; }

		public ContentExistsRequest()
		{

		}

		/// <summary>
		/// FilePath stays null here, so only the name-based fields are filled.
		/// </summary>
		public ContentExistsRequest(Guid organizationId, string fileName, int revitCategoryId, DisplayUnit displayUnit) : this(organizationId)
		{
			FileName = fileName;
			RevitCategoryId = revitCategoryId;
			DisplayUnit = displayUnit;
		}

		public ContentExistsRequest(Guid organizationId, string filePath) : this(organizationId)
		{
			FilePath = filePath;
		}

		public ContentExistsRequest(Guid organizationId)
		{
			this.OrganizationId = organizationId;
		}
	}
}
