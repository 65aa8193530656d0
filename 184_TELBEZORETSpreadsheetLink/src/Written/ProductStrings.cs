// The filter operators' texts (ProductStrings.resx), read by name; written here, as no folder holds them.
using System.Resources;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal static partial class ProductStrings
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.SpreadsheetLink.ProductStrings", typeof(ProductStrings).Assembly);

        internal static string FiltersGridView_IsString => ResourceManager.GetString(nameof(FiltersGridView_IsString));
        internal static string StringTable_BeginsWithString => ResourceManager.GetString(nameof(StringTable_BeginsWithString));
        internal static string StringTable_ContainsString => ResourceManager.GetString(nameof(StringTable_ContainsString));
        internal static string StringTable_DoesNotBeginWithString => ResourceManager.GetString(nameof(StringTable_DoesNotBeginWithString));
        internal static string StringTable_DoesNotContainString => ResourceManager.GetString(nameof(StringTable_DoesNotContainString));
        internal static string StringTable_DoesNotEndWithString => ResourceManager.GetString(nameof(StringTable_DoesNotEndWithString));
        internal static string StringTable_EndsWithString => ResourceManager.GetString(nameof(StringTable_EndsWithString));
    }
}
