namespace TELBEZO.Products.Client
{
    /// <summary>
    /// Routes and query names of the products service that the clients call.
    /// </summary>
    internal static class ProductVersionsController
    {
        internal const string ROUTE = "product-versions/latest";
        internal const string ROUTE_GET_PRODUCTS_LATEST_TELBEZO_ACCESS = "product-versions/ctcaccess/latest";
    }

    internal static class ApiParameters
    {
        internal const string PRODUCT_ID = "productId";
    }
}
