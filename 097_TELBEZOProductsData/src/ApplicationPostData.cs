/*
 * Application post data with no fields of its own; ToString defers wholly to ToolItemPostData.
 */
namespace TELBEZO.Products.Data
{
	public class ApplicationPostData : ToolItemPostData
	{		
		public override string ToString()
		{
			return base.ToString();
		}
	}
}
