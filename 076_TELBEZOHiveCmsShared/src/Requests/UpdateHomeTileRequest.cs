/*
 * Holds a home tile's visibility flag and order position, set by properties or the two-argument
 * constructor.
 */
namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class UpdateHomeTileRequest
	{
		public bool IsVisible { get; set; }
		public int Order { get; set; }

		public UpdateHomeTileRequest() { }

		public UpdateHomeTileRequest(bool isVisible, int order)
		{
			IsVisible = isVisible;
			Order = order;
		}
	}
}
