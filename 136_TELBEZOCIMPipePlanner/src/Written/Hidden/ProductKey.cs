// The add-in's key for the shared sign-in check (Commands.ValidateEnvironment:
// Authenticator.Authentication(ProductKey())), a hidden string: the real text is not in the tree, so it gives a
// stand-in text made from its name alone.
namespace TELBEZO.API.CIM.Commands.Lib
{
    internal static class Common
    {
        internal static string ProductKey() { return nameof(ProductKey); }
    }
}
