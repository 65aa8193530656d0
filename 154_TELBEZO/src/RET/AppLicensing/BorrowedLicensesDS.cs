using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// The borrowed-licence table of the licensing client (BorrowedLicensesDS), read and written
    /// under the names the application licensing calls it by, keyed by its ProductInfo.
    /// </summary>
    internal static class BorrowedLicensesDSNames
    {
        internal static BorrowedLicensesDS.BorrowedLicensesRow GetExistingRow(this BorrowedLicensesDS ds, ProductInfo product) => ds.GetExistingRow(product.ProductLicenseName, product.ProductLicenseVersion);

        internal static void AddEntryToBorrowedLicensesTable(this BorrowedLicensesDS ds, ProductInfo product, int days) => ds.AddEntry(product.ProductLicenseName, product.ProductLicenseVersion, days);

        internal static void DeleteRecordFromBorrowTable(this BorrowedLicensesDS ds, ProductInfo product) => ds.DeleteEntry(product.ProductLicenseName, product.ProductLicenseVersion);
    }
}
