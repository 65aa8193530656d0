// The product key the settings storage is named by (DataStorageFunctions): no folder holds it, so it is written from
// its caller; it gives the product's name (no licence key is made or read here).
namespace TELBEZO.Products.Global
{
    internal static class BestAvailableProductKey
    {
        internal static string BestAvailableProductKeyObj => TELBEZO.RET.SpreadsheetLink.Common.ProductName();
    }
}
