using System.Collections.Generic;

namespace TELBEZO.Windows.Environment.Data
{
    /// <summary>
    /// A plain list, so duplicate names are allowed; lookups below rely on list order.
    /// </summary>
    public class Products : List<Product>
    {
        //Convenience method to find the product by name
        public Product FindFirstByProductDefinitionDisplayName(string productDefinitionDisplayName)
        {
            foreach (Product loopProduct in this)
            {
                // Matches the whole name, ignoring case; a null entry name would throw here.
                if (loopProduct.ProductDefinitionDisplayName.Equals(productDefinitionDisplayName, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    // When several products share a name, the earliest in the list is returned.
                    return loopProduct;
                }
            }
            // A missing name gives null rather than an exception, so callers must check the
            // result.
            return null;
        }

        //Convenience method to find all the products that use the common Revit components
        public List<Product> FindByUsesCommonRevit()
        {
            // Always returns a new list, empty when nothing matches, never null.
            List<Product> results = new List<Product>();

            foreach (Product loopProduct in this)
            {
                if (loopProduct.UsesCommonRevit)
                {
                    results.Add(loopProduct);
                }
            }
            return results;
        }

        //Convenience method to find all the products that use the common Autocad components
        public List<Product> FindByUsesCommonAcad()
        {
            List<Product> results = new List<Product>();

            foreach (Product loopProduct in this)
            {
                if (loopProduct.UsesCommonAcad)
                {
                    results.Add(loopProduct);
                }
            }
            return results;
        }

        //Convenience method to find all the products that use the authenticator
        public List<Product> FindByUsesAuthenticator()
        {
            List<Product> results = new List<Product>();

            foreach (Product loopProduct in this)
            {
                if (loopProduct.UsesAuthenticator)
                {
                    results.Add(loopProduct);
                }
            }
            return results;
        }
    }
}
