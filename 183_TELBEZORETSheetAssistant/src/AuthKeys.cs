/*
 * Holds fixed GUID strings as read-only properties; App parses AddInIdentifierString into a Guid.
 */
namespace TELBEZO.RET.SheetAssistant
{
	internal static partial class AuthKeys
	{
		internal static string ProductId => "c481901b-67fd-496e-9f39-51a0b66b2168";

		internal static string AddInIdentifierString => "295A4941-5931-477A-B71B-1503A8911C70";

		public static string SettingsCategoryGuid => "07c86062-79e0-43a4-8e3b-24be8ec8fbe8";
	}
}
