/*
 * Holds the description, help-file and icon fields shared by product and tool post data, printed
 * one per line ahead of the inherited name line.
 */
using System.Text;

namespace TELBEZO.Products.Data
{
	public abstract class BasicPTPostData : NamedObjectPostData
	{
		public string Description { get; set; }
		public string HelpFilePath { get; set; }
		public string IconFileName { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine(ReportString("Description", Description));
			result.AppendLine(ReportString("HelpFilePath", HelpFilePath));
			result.AppendLine(ReportString("IconFileName", IconFileName));
			result.AppendLine(base.ToString());

			return result.ToString();
		}

		/// <summary>
		/// Private, so each class in this hierarchy keeps its own copy; a null value prints as the
		/// word null.
		/// </summary>
		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}
	}
}
