// Accessors of the hidden strings the licensing classes read by number. The texts are not in
// the tree; each accessor returns a stand-in made from the id alone, so different ids stay
// different.
namespace TELBEZO.Licensing.Client
{
	internal static class ENCRYPTEDSTRING
	{
		internal static string GetString(int id) => id.ToString();
	}

	internal static class ApplicationHelper
	{
		internal static string GetTextValue(int id) => id.ToString();
	}

	internal static class StringTable
	{
		internal static string Get(int id) => id.ToString();
	}
}

namespace fSxStKlmqHyEdGRUYu
{
	internal static class m4bpguG5abU260W8Ln
	{
		internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) => id.ToString();
	}
}
