/*
 * Holds incompatible product definition display names in a list that the constructor creates
 * empty, so callers can add names without a null check.
 */
using System.Collections.Generic;
namespace TELBEZO.RET.ProductStartup.Data
{
	public class ValidateEnvironmentData
	{
		public List<string> IncompatibleProductDefinitionDisplayNames { get; set; }

		public ValidateEnvironmentData()
		{
			IncompatibleProductDefinitionDisplayNames = new List<string>();
		}
	}
}
