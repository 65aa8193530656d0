/*
 * Immutable base for stored objects: the Guid Id is set once through the constructor, which
 * Newtonsoft.Json uses when reading.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class DataObject : IDataObject
	{
		[JsonConstructor]
		public DataObject(Guid id)
		{
			Id = id;
		}

		public Guid Id { get; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine("Id: " + Id.ToString());

			return result.ToString();
		}
	}
}
