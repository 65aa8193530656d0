namespace TELBEZO.CIM.StyleManager
{
    internal static partial class AuthKeys
    {
        /// <summary>The key the add-in signs in with (written from its caller): its product code.</summary>
        internal static string GetAuthKeys() => GetProductCode();
    }
}
