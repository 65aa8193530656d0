/*
 * Checks that no two products from a caller-supplied incompatibility list are installed together.
 * The constructor requires the key returned by Common.GetProductSuiteVerifyID and throws
 * otherwise. ValidateEnvironment then queries the installed products once and compares pairs of
 * listed display names. It returns a result marked Failed, with a message, for the first installed
 * pair it finds, or an untouched result otherwise.
 */
namespace TELBEZO.RET.ProductStartup
{
    using Autodesk.Revit.UI;
    using TELBEZO.RET.ProductStartup.Data;
    using TELBEZO.Windows.Environment;
    using TELBEZO.Windows.Environment.Data;
    using System;
    using System.Runtime.CompilerServices;

    public class EnvironmentValidation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnvironmentValidation(string authorizationKey)
        {
            // Null, empty and whitespace-only keys fail before the comparison, and the comparison
            // itself is exact and case-sensitive.
            if ((string.IsNullOrEmpty(authorizationKey) || string.IsNullOrEmpty(authorizationKey.Trim())) || (authorizationKey != Common.GetProductSuiteVerifyID()))
            {
                throw new Exception("Invalid authorization key.");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValidateEnvironmentResult ValidateEnvironment(ValidateEnvironmentData validateEnvironmentData)
        {
            ValidateEnvironmentResult returnValue;
            ValidateEnvironmentResult result = new ValidateEnvironmentResult();
            // A null input gets a freshly constructed result with nothing set on it.
            if (validateEnvironmentData == null)
            {
                returnValue = result;
            }
            else
            {
                // With fewer than two names no pair can conflict, so the installed-product query
                // is skipped.
                if ((validateEnvironmentData.IncompatibleProductDefinitionDisplayNames == null) || (validateEnvironmentData.IncompatibleProductDefinitionDisplayNames.Count <= 1))
                {
                    returnValue = result;
                }
                else
                {
                    // The installed list is fetched once and reused for every name lookup below.
                    Products products = new TELBEZOApplicationTools().GetAllInstalledTELBEZOProducts(null, true);
                    foreach (string str in validateEnvironmentData.IncompatibleProductDefinitionDisplayNames)
                    {
                        if (products.FindFirstByProductDefinitionDisplayName(str) != null)
                        {
                            foreach (string str2 in validateEnvironmentData.IncompatibleProductDefinitionDisplayNames)
                            {
                                // Names are compared as strings rather than positions, so a name
                                // listed twice never pairs with itself. Example: with the list [A,
                                // B, C] and only A and C installed, outer A is found, inner B
                                // fails the lookup, and inner C succeeds, so the method returns at
                                // once.
                                if ((str2 != str) && (products.FindFirstByProductDefinitionDisplayName(str2) != null))
                                {
                                    result.AutoDeskResult = Result.Failed;
                                    // The message names the two products in list order, for
                                    // example "The A and B TELBEZO products are NOT
                                    // compatible...".
                                    result.ErrorMessage = "The " + str + " and " + str2 + " TELBEZO products are NOT compatible and therefore cannot be used together.";
                                    return result;
                                }
                            }
                        }
                    }
                    returnValue = result;
                }
            }
            return returnValue;
        }
    }
}
