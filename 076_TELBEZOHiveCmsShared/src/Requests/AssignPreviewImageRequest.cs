/*
 * Holds preview image bytes, null unless the second constructor stores a given array.
 */
namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class AssignPreviewImageRequest
	{
		public byte[] PreviewImageBytes { get; set; }

		public AssignPreviewImageRequest() { }

		public AssignPreviewImageRequest(byte[] previewImageBytes)
		{
			PreviewImageBytes = previewImageBytes;
		}
	}
}
