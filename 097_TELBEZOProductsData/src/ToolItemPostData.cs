/*
 * Base for applications and commands: adds assembly and class names, printed before the inherited
 * Name line, with null values shown as null.
 */
using System.Text;

namespace TELBEZO.Products.Data
{
	public abstract class ToolItemPostData : NamedObjectPostData
	{
		public string AssemblyName { get; set; }
		public string ClassName { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine(ReportString("AssemblyName", AssemblyName));
			result.AppendLine(ReportString("ClassName", ClassName));
			result.AppendLine(base.ToString());

			return result.ToString();
		}

		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}
	}
}
