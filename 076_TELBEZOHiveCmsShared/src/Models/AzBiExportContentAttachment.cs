/*
 * Holds one attachment record as a flat set of public, settable properties with no logic of its
 * own, so the code that fills or reads an instance decides what each value means.
 */
using System;
using TELBEZO.Client.Shared;

namespace TELBEZO.Hive.Cms.Shared.Models
{
	public class AzBiExportContentAttachment
	{ 
		#region Properties

		public Guid Id { get; set; }
		public DateTime AddedAt { get; set; }
		public Guid AddedById { get; set; }
		public string AddedBy { get; set; }
		public DateTime UpdatedAt { get; set; }
		public Guid UpdatedById { get; set; }
		public string UpdatedBy { get; set; }

		public string FileExtension { get; set; }
		/// <summary>
		/// Nullable, so a missing size stays distinct from a size of zero bytes.
		/// </summary>
		public long? FileSizeInBytes { get; set; }
		public Guid OrganizationId { get; set; } 
		public Guid ContentId { get; set; } 
		public string Content { get; set; }

        #endregion

        #region Behaviors

        public string Description { get; set; }
        public bool IsLink { get; set; }
        public string Name { get; set; }

        public string Path { get; set; }

        #endregion
    }
}
