/*
 * Immutable pair of browse and manage flags, set by Newtonsoft.Json through the constructor.
 */
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class UserPrivilegesData
	{
		[JsonConstructor]
		public UserPrivilegesData(bool canBrowse, bool canManage)
		{
			CanBrowse = canBrowse;
			CanManage = canManage;
		}

		public bool CanBrowse { get; }
		public bool CanManage { get; }
	}
}
