// Stands in for the company's products service: answers TELBEZO.Products.Client's calls under
// /products/ from the product versions it was started with.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Stubs.Services
{
    public class ProductsService : ServiceHost
    {
        private readonly JObject _data;

        /// <param name="data">{"versions": [{Id, ProductId, Name (a version number), PublishedUTC, Hidden, downloadUrl}],
        /// "access": {MinimumVersionRequired, LatestVersionDownloadURL, ...}}</param>
        public ProductsService(JObject data)
        {
            _data = data;
        }

        protected override string Root => "products";

        private JObject[] Published => ((JArray)_data["versions"] ?? new JArray()).OfType<JObject>().Where(v => !((bool?)v["Hidden"] ?? false)).ToArray();

        private static JObject Latest(JObject[] versions) => versions.OrderByDescending(v => Version.Parse((string)v["Name"])).FirstOrDefault();

        protected override ServiceReply Handle(ServiceRequest request)
        {
            switch (request.Path)
            {
                case "product-versions/latest":
                    JObject latest = Latest(Published.Where(v => string.Equals((string)v["ProductId"], request.Query["productId"], StringComparison.OrdinalIgnoreCase)).ToArray());
                    return latest == null ? ServiceReply.Error(404, "No version of this product.") : ServiceReply.Ok(latest);

                case "product-versions/ctcaccess/latest":
                    return ServiceReply.Ok(new JArray(Published.GroupBy(v => (string)v["ProductId"]).Select(g => Latest(g.ToArray())).Select(v => new JObject
                    {
                        ["ID"] = v["Id"],
                        ["ProductId"] = v["ProductId"],
                        ["LatestVersionAvailable"] = v["Name"],
                        ["GenericDownloadURL"] = v["downloadUrl"],
                        ["latestVersionReleaseDateUTC"] = v["PublishedUTC"]
                    })));

                case "product-versions/ctcaccess/minrequiredversion":
                    return _data["access"] == null ? ServiceReply.Error(404, "No minimum version is set.") : ServiceReply.Ok(_data["access"]);
            }
            return null;
        }
    }
}
