/*
 * Root of the post-data hierarchy: holds a settable Name and prints it as Name: value, or Name:
 * null when it is unset.
 */
using System.Text;

namespace TELBEZO.Products.Data
{
	public abstract class NamedObjectPostData
	{
		public string Name { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine(ReportString("Name", Name));

			return result.ToString();
		}

		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}
	}
}
