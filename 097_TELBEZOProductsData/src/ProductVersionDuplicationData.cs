/*
 * Version post data plus a Hidden flag, printed as the first line before the inherited version
 * fields.
 */
using System.Text;

namespace TELBEZO.Products.Data
{
	public class ProductVersionDuplicationData : BasicPTVersionPostData
	{
		public bool Hidden { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("Hidden: " + Hidden.ToString());
			result.AppendLine(base.ToString());
			return result.ToString();
		}
	}
}
