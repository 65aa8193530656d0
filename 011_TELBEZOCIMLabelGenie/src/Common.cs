/*
 * Supplies the application ID, product code and product name as strings looked up by fixed
 * indexes. The product code feeds the authentication check in Commands.
 */
namespace TELBEZO.CIM.LabelGenie {
    internal static partial class Common {
        internal static string GetApplicationId() =>
            fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(684);

        internal static string GetProductCode() => fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(760);

        internal static string GetProductName() => fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(836);
    }
}
