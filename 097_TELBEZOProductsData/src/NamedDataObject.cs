/*
 * Adds an immutable name to DataObject; ToString prints the name line first, then the inherited Id
 * line, e.g. Name: X followed by Id: and the Guid.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class NamedDataObject : DataObject
	{
		[JsonConstructor]
		public NamedDataObject(Guid id, string name) : base(id)
		{
			Name = name;
		}

		public string Name { get; }

		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine(ReportString("Name", Name));
			result.AppendLine(base.ToString());
			return result.ToString();
		}

		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}
	}
}
