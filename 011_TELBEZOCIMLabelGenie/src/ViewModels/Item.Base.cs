/*
 * Abstract name and value pair that exposes its value as object, with factories that build the
 * generic Item<T> from a name and value, a tuple, or one string.
 */
#region namespace
using System;
using TELBEZO.Util.LoggingTools;
#endregion

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
	internal abstract class Item
	{
		#region Properties

		public abstract object Value { get; }

		public abstract string Name { get; }

		#endregion

		#region Factory

		public static Item<T> Create<T>(string name, T value)
		{
			return new Item<T>(name, value);
		}

		public static Item<T> Create<T>(Tuple<string, T> tuple)
		{
			return new Item<T>(tuple.Item1, tuple.Item2);
		}

		public static Item<string> Create(string value)
		{
			// The same string serves as both name and value.
			return new Item<string>(value, value);
		}

		#endregion
    }
}
