/*
 * An immutable pair of strings, set in the constructor and exposed read-only.
 */
namespace TELBEZO.CIM.LinetypeManager.ViewModels
{
	internal class ViewModelItem
	{
		private readonly string name, value;

		public ViewModelItem(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name => name;

		public string Value => value;
	}
}
