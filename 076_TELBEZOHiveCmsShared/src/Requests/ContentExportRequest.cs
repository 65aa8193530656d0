/*
 * Holds one library identifier for a content export request.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class ContentExportRequest
	{
		public Guid LibraryId { get; set; }

		public ContentExportRequest()
		{
		}
	}
}
