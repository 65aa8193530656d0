/*
 * Plain data holder that pairs a filter name with a selection flag.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
	public class FilterProperties
	{
		public string FilterName { get; set; }

		public bool IsSelected { get; set; }
	}
}
