/*
 * Holds upload, attachment, preview, retention and link settings as plain get/set properties. No
 * setter validates or converts anything, so whatever a caller assigns is returned unchanged.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
	using System;

	public class AppSettings
	{
		/// <summary>
		/// Every Int32 field is zero until it is set, and no setter rejects zero or negative
		/// values.
		/// </summary>
		private Int32 maxContentUploadSizeInKB;
		private Int32 maxAttachmentSizeInKB;
		private Int32 maxPreviewImageSizeInKB;
		private Int32 permanentlyDeleteContentAfterNoOfDays;
		/// <summary>
		/// Kept as one string that this class never splits or parses; it stays null until it is
		/// assigned.
		/// </summary>
		private String allowedLinkProtocols;
		private Int32 contentUploadAsStreamThresholdInKB;

		public Int32 MaxContentUploadSizeInKB
		{
			get
			{
				return maxContentUploadSizeInKB;
			}

			set
			{
				maxContentUploadSizeInKB = value;
			}

		}

		public Int32 MaxAttachmentSizeInKB
		{
			get
			{
				return maxAttachmentSizeInKB;
			}

			set
			{
				maxAttachmentSizeInKB = value;
			}

		}

		public Int32 MaxPreviewImageSizeInKB
		{
			get
			{
				return maxPreviewImageSizeInKB;
			}

			set
			{
				maxPreviewImageSizeInKB = value;
			}

		}

		public Int32 PermanentlyDeleteContentAfterNoOfDays
		{
			get
			{
				return permanentlyDeleteContentAfterNoOfDays;
			}

			set
			{
				permanentlyDeleteContentAfterNoOfDays = value;
			}

		}

		public String AllowedLinkProtocols
		{
			get
			{
				return allowedLinkProtocols;
			}

			set
			{
				allowedLinkProtocols = value;
			}

		}

		public Int32 ContentUploadAsStreamThresholdInKB
		{
			get
			{
				return contentUploadAsStreamThresholdInKB;
			}

			set
			{
				contentUploadAsStreamThresholdInKB = value;
			}

        }
	}

}
